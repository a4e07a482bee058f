-- Database, user and table that DataBase.cs connects to, under the names its settings give.
CREATE DATABASE IF NOT EXISTS ENCRYPTED_DATABASE_PLACEHOLDER;
CREATE USER IF NOT EXISTS 'ENCRYPTED_USER_PLACEHOLDER'@'%' IDENTIFIED BY 'ENCRYPTED_PASSWORD_PLACEHOLDER';
GRANT ALL PRIVILEGES ON ENCRYPTED_DATABASE_PLACEHOLDER.* TO 'ENCRYPTED_USER_PLACEHOLDER'@'%';

USE ENCRYPTED_DATABASE_PLACEHOLDER;

CREATE TABLE IF NOT EXISTS product_configuration (
    config_name VARCHAR(255) NOT NULL,
    config_xml MEDIUMTEXT NOT NULL,
    type_id SMALLINT NOT NULL,
    checksum CHAR(32),
    modified DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PlanIO SMALLINT NULL
);

-- One sample configuration of type Ikelo (1).
INSERT INTO product_configuration (config_name, config_xml, type_id)
SELECT 'Ikelo.17', '<Config><ProductID>17</ProductID><Language>en-US</Language></Config>', 1
WHERE NOT EXISTS (SELECT 1 FROM product_configuration WHERE config_name = 'Ikelo.17');
